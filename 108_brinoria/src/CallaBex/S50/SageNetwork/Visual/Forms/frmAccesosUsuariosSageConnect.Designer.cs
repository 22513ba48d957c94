namespace CallaBex.S50.SageNetwork.Visual.Forms
{
    partial class frmAccesosUsuariosSageConnect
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccesosUsuariosSageConnect));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelContenido = new brinoria.objetos.ewpanel();
            this.ewgridUsuarios = new brinoria.objetos.ewgrid();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.btReenviarInvitacion = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridUsuarios)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(408, 249);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Text = "Cancelar";
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(202, 147);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(279, 249);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Text = "Aceptar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panelContenido
            // 
            this.panelContenido.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContenido.Controls.Add(this.ewgridUsuarios);
            this.panelContenido.Controls.Add(this.lblTitulo);
            this.panelContenido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelContenido.Location = new System.Drawing.Point(0, 0);
            this.panelContenido.Name = "panelContenido";
            this.panelContenido.Padding = new System.Windows.Forms.Padding(20);
            this.panelContenido.Size = new System.Drawing.Size(560, 243);
            this.panelContenido.TabIndex = 0;
            // 
            // ewgridUsuarios
            // 
            this.ewgridUsuarios._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridUsuarios._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridUsuarios._DescripcionOpcional = null;
            this.ewgridUsuarios._EditMode = false;
            this.ewgridUsuarios._EsOpcionalConfigUser = false;
            this.ewgridUsuarios._PermitirConfigUser = false;
            this.ewgridUsuarios._UsuarioPermiteConfigUser = false;
            this.ewgridUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridUsuarios.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridUsuarios.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridUsuarios.EnableHeadersVisualStyles = false;
            this.ewgridUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridUsuarios.Location = new System.Drawing.Point(30, 54);
            this.ewgridUsuarios.Name = "ewgridUsuarios";
            this.ewgridUsuarios.RowHeadersVisible = false;
            this.ewgridUsuarios.Size = new System.Drawing.Size(498, 177);
            this.ewgridUsuarios.TabIndex = 1;
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTitulo.Location = new System.Drawing.Point(30, 14);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(498, 35);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Selecciona qué usuarios quieres que puedan utilizar Automatizar cobros:";
            // 
            // btReenviarInvitacion
            // 
            this.btReenviarInvitacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btReenviarInvitacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btReenviarInvitacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btReenviarInvitacion._Tooltip = "";
            this.btReenviarInvitacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btReenviarInvitacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btReenviarInvitacion.Location = new System.Drawing.Point(30, 249);
            this.btReenviarInvitacion.Name = "btReenviarInvitacion";
            this.btReenviarInvitacion.Size = new System.Drawing.Size(161, 44);
            this.btReenviarInvitacion.TabIndex = 1;
            this.btReenviarInvitacion.Text = "Reenviar invitación";
            this.btReenviarInvitacion.UseVisualStyleBackColor = true;
            this.btReenviarInvitacion.Click += new System.EventHandler(this.btReenviarInvitacion_Click);
            // 
            // frmAccesosUsuariosSageConnect
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 307);
            this.Controls.Add(this.btReenviarInvitacion);
            this.Controls.Add(this.panelContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAccesosUsuariosSageConnect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Accesos de usuarios a Servicios cloud";
            this.Load += new System.EventHandler(this.frmAccesosUsuariosSageConnect_Load);
            this.Controls.SetChildIndex(this.panelContenido, 0);
            this.Controls.SetChildIndex(this.btReenviarInvitacion, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridUsuarios)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewpanel panelContenido;
        private brinoria.objetos.ewlabel lblTitulo;
        private brinoria.objetos.ewgrid ewgridUsuarios;
        private brinoria.objetos.ewbutton btReenviarInvitacion;
    }
}

namespace CallaBex.S50.TalteTix.Visual
{
    partial class frmSelectAdminCloudServices
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectAdminCloudServices));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelContenido = new brinoria.objetos.ewpanel();
            this.ewgridUsuarios = new brinoria.objetos.ewgrid();
            this.lblTexto3 = new brinoria.objetos.ewlabel();
            this.lblTexto2 = new brinoria.objetos.ewlabel();
            this.lblTexto1 = new brinoria.objetos.ewlabel();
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
            this.btDocCancelar1.Location = new System.Drawing.Point(586, 372);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(200, 172);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(457, 372);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panelContenido
            // 
            this.panelContenido.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContenido.Controls.Add(this.ewgridUsuarios);
            this.panelContenido.Controls.Add(this.lblTexto3);
            this.panelContenido.Controls.Add(this.lblTexto2);
            this.panelContenido.Controls.Add(this.lblTexto1);
            this.panelContenido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelContenido.Location = new System.Drawing.Point(0, 0);
            this.panelContenido.Name = "panelContenido";
            this.panelContenido.Padding = new System.Windows.Forms.Padding(20);
            this.panelContenido.Size = new System.Drawing.Size(718, 366);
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
            this.ewgridUsuarios.Location = new System.Drawing.Point(165, 173);
            this.ewgridUsuarios.Name = "ewgridUsuarios";
            this.ewgridUsuarios.RowHeadersVisible = false;
            this.ewgridUsuarios.Size = new System.Drawing.Size(387, 181);
            this.ewgridUsuarios.TabIndex = 3;
            // 
            // lblTexto3
            // 
            this.lblTexto3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTexto3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTexto3.Location = new System.Drawing.Point(15, 121);
            this.lblTexto3.Name = "lblTexto3";
            this.lblTexto3.Size = new System.Drawing.Size(653, 40);
            this.lblTexto3.TabIndex = 2;
            this.lblTexto3.Text = "Selecciona qué usuario será el administrador de la cuenta de Servicios cloud (sol" +
    "o se puede seleccionar un único usuario con el rol de administrador):";
            // 
            // lblTexto2
            // 
            this.lblTexto2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTexto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTexto2.Location = new System.Drawing.Point(15, 55);
            this.lblTexto2.Name = "lblTexto2";
            this.lblTexto2.Size = new System.Drawing.Size(674, 59);
            this.lblTexto2.TabIndex = 1;
            this.lblTexto2.Text = resources.GetString("lblTexto2.Text");
            // 
            // lblTexto1
            // 
            this.lblTexto1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTexto1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTexto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTexto1.Location = new System.Drawing.Point(15, 13);
            this.lblTexto1.Name = "lblTexto1";
            this.lblTexto1.Size = new System.Drawing.Size(674, 37);
            this.lblTexto1.TabIndex = 0;
            this.lblTexto1.Text = "Selecciona el usuario de Sage 50 (Cuenta Sage) que será el administrador de los Se" +
    "rvicios cloud de Sage y que actuará como propietario.";
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _MostrarGestionAccesos
            // 
            this._MostrarGestionAccesos = false;
            // 
            // frmSelectAdminCloudServices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 422);
            this.Controls.Add(this.panelContenido);
            this.Name = "frmSelectAdminCloudServices";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Administrador Servicios cloud";
            this.Controls.SetChildIndex(this.panelContenido, 0);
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
        private brinoria.objetos.ewlabel lblTexto1;
        private brinoria.objetos.ewlabel lblTexto2;
        private brinoria.objetos.ewlabel lblTexto3;
        private brinoria.objetos.ewgrid ewgridUsuarios;
    }
}

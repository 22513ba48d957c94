namespace gardenix.fideliza.Visual.Forms
{
    partial class frmTarjetasRegalo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTarjetasRegalo));
            this.cmdActivar = new brinoria.objetos.ewbutton();
            this.cmdDevolucion = new brinoria.objetos.ewbutton();
            this.txtImporte = new brinoria.objetos.txtImporte();
            this.ewlblImporte = new brinoria.objetos.ewlabel();
            this.ewlblTarjetaRegalo = new brinoria.objetos.ewlabel();
            this.ewtxtTarjetaRegalo = new brinoria.objetos.ewtextbox();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(347, 147);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Click += new System.EventHandler(this.btSalir1_Click);
            // 
            // cmdActivar
            // 
            this.cmdActivar._Tooltip = "";
            this.cmdActivar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdActivar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdActivar.Location = new System.Drawing.Point(139, 147);
            this.cmdActivar.Name = "cmdActivar";
            this.cmdActivar.Size = new System.Drawing.Size(120, 44);
            this.cmdActivar.TabIndex = 2;
            this.cmdActivar.Text = "Activar";
            this.cmdActivar.Click += new System.EventHandler(this.cmdActivar_Click);
            // 
            // cmdDevolucion
            // 
            this.cmdDevolucion._Tooltip = "";
            this.cmdDevolucion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDevolucion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdDevolucion.Location = new System.Drawing.Point(13, 147);
            this.cmdDevolucion.Name = "cmdDevolucion";
            this.cmdDevolucion.Size = new System.Drawing.Size(120, 44);
            this.cmdDevolucion.TabIndex = 1;
            this.cmdDevolucion.Text = "Devolución";
            this.cmdDevolucion.Click += new System.EventHandler(this.cmdDevolucion_Click);
            // 
            // txtImporte
            // 
            this.txtImporte._Divisa = "";
            this.txtImporte._ReadOnly = false;
            this.txtImporte._SelectOnEntry = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporte.Location = new System.Drawing.Point(138, 71);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(140, 22);
            this.txtImporte.TabIndex = 4;
            this.txtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblImporte
            // 
            this.ewlblImporte.AutoSize = true;
            this.ewlblImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblImporte.Location = new System.Drawing.Point(64, 73);
            this.ewlblImporte.Name = "ewlblImporte";
            this.ewlblImporte.Size = new System.Drawing.Size(55, 16);
            this.ewlblImporte.TabIndex = 2;
            this.ewlblImporte.Text = "Importe:";
            // 
            // ewlblTarjetaRegalo
            // 
            this.ewlblTarjetaRegalo.AutoSize = true;
            this.ewlblTarjetaRegalo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblTarjetaRegalo.Location = new System.Drawing.Point(30, 40);
            this.ewlblTarjetaRegalo.Name = "ewlblTarjetaRegalo";
            this.ewlblTarjetaRegalo.Size = new System.Drawing.Size(89, 16);
            this.ewlblTarjetaRegalo.TabIndex = 0;
            this.ewlblTarjetaRegalo.Text = "Tarjeta regalo:";
            // 
            // ewtxtTarjetaRegalo
            // 
            this.ewtxtTarjetaRegalo._CanChangeStyle = false;
            this.ewtxtTarjetaRegalo._NoMostrarTecladoTactil = false;
            this.ewtxtTarjetaRegalo._PasswordChar = '\0';
            this.ewtxtTarjetaRegalo._SoloNumeros = true;
            this.ewtxtTarjetaRegalo._Tactil_Teclat_Numeric = false;
            this.ewtxtTarjetaRegalo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtTarjetaRegalo.Location = new System.Drawing.Point(138, 37);
            this.ewtxtTarjetaRegalo.Name = "ewtxtTarjetaRegalo";
            this.ewtxtTarjetaRegalo.Size = new System.Drawing.Size(264, 22);
            this.ewtxtTarjetaRegalo.TabIndex = 1;
            this.ewtxtTarjetaRegalo.Enter += new System.EventHandler(this.ewtxtTarjetaRegalo_Enter);
            this.ewtxtTarjetaRegalo.Leave += new System.EventHandler(this.ewtxtTarjetaRegalo_Leave);
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtImporte);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlblImporte);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlblTarjetaRegalo);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtxtTarjetaRegalo);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(433, 124);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Consultar saldo";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(13, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(433, 124);
            this.ewPanelTitulo1.TabIndex = 3;
            // 
            // frmTarjetasRegalo
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 200);
            this.ControlBox = false;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.cmdActivar);
            this.Controls.Add(this.cmdDevolucion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTarjetasRegalo";
            this.Text = "Gestión tarjetas regalo";
            this.Shown += new System.EventHandler(this.frmTarjetasRegalo_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.cmdDevolucion, 0);
            this.Controls.SetChildIndex(this.cmdActivar, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlblTarjetaRegalo;
        private brinoria.objetos.ewtextbox ewtxtTarjetaRegalo;
        private brinoria.objetos.ewlabel ewlblImporte;
        private brinoria.objetos.ewbutton cmdDevolucion;
        private brinoria.objetos.ewbutton cmdActivar;
        private brinoria.objetos.txtImporte txtImporte;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
    }
}

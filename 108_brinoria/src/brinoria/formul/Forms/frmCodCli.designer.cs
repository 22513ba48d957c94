namespace brinoria.formul.Forms
{
    partial class frmCodCli
    {
        #region "Fixed Code"

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        #endregion

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCodCli));
            this.txtCliente = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.btManteClientes = new brinoria.botones.btManteClientes();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(152, 89);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(161, 77);
            this.btSalir1.Size = new System.Drawing.Size(120, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(27, 89);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtCliente
            // 
            this.txtCliente._CanChangeStyle = false;
            this.txtCliente._NoMostrarTecladoTactil = false;
            this.txtCliente._PasswordChar = '\0';
            this.txtCliente._SoloNumeros = false;
            this.txtCliente._Tactil_Teclat_Numeric = false;
            this.txtCliente._Tooltip = "";
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(92, 33);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(135, 24);
            this.txtCliente.TabIndex = 1;
            this.txtCliente.Validated += new System.EventHandler(this.txtCliente_Validated);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(11, 38);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(54, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Código:";
            // 
            // btManteClientes
            // 
            this.btManteClientes._Codigo = "";
            this.btManteClientes._Form = "Clientes";
            this.btManteClientes._NombreManteNet = "CLIENTES";
            this.btManteClientes._Tooltip = "";
            this.btManteClientes.FlatAppearance.BorderSize = 0;
            this.btManteClientes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteClientes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btManteClientes.Image = ((System.Drawing.Image)(resources.GetObject("btManteClientes.Image")));
            this.btManteClientes.Location = new System.Drawing.Point(232, 35);
            this.btManteClientes.Name = "btManteClientes";
            this.btManteClientes.Size = new System.Drawing.Size(31, 22);
            this.btManteClientes.TabIndex = 2;
            this.btManteClientes.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtCliente);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTitulo1._Panel.Controls.Add(this.btManteClientes);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(274, 77);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Nuevo cliente";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(274, 77);
            this.ewPanelTitulo1.TabIndex = 3;
            // 
            // frmCodCli
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.ClientSize = new System.Drawing.Size(292, 138);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Name = "frmCodCli";
            this.ShowInTaskbar = false;
            this.Text = "Convertir a cliente";
            this.Shown += new System.EventHandler(this.frmCodCli_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        private brinoria.objetos.ewtextbox txtCliente;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.botones.btManteClientes btManteClientes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
    }
}

namespace gardenix.amortiza.Visual.Forms
{
    partial class frmCambioCuenta
    {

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCambioCuenta));
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtReferencia = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo._Panel.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(508, 110);
            this.btDocCancelar1.TabIndex = 6;
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(529, 106);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(383, 110);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Controls.Add(this.txtCuenta);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtReferencia);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(621, 104);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Nueva cuenta";

            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(5, 3);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(621, 104);
            this.ewPanelTitulo.TabIndex = 1;
            // 
            // txtCuenta
            // 
            this.txtCuenta._Alto_Despleg_Combo = 106;
            this.txtCuenta._Ancho_Despleg_Combo = 197;
            this.txtCuenta._AnchoCombo = 0;
            this.txtCuenta._Autoload_Mante_FirstValue = false;
            this.txtCuenta._CaracterAncho = ' ';
            this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(106, 37);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(502, 25);
            this.txtCuenta.TabIndex = 3;
            // 
            // txtReferencia
            // 
            this.txtReferencia._CanChangeStyle = false;
            this.txtReferencia._ErrorValidation = false;
            this.txtReferencia._NoMostrarTecladoTactil = false;
            this.txtReferencia._PasswordChar = '\0';
            this.txtReferencia._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReferencia._SoloNumeros = false;
            this.txtReferencia._Tactil_Teclat_Numeric = false;
            this.txtReferencia._Tooltip = "";
            this.txtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferencia.Location = new System.Drawing.Point(106, 71);
            this.txtReferencia.MaxLength = 10;
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(88, 24);
            this.txtReferencia.TabIndex = 4;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(21, 73);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(69, 17);
            this.ewlabel4.TabIndex = 1;
            this.ewlabel4.Text = "Referencia";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(21, 37);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(48, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Cuenta";
            // 
            // frmCambioCuenta
            // 
            this.AcceptButton = null; // Manejado manualmente en btDocAceptar1_Click
            this.ClientSize = new System.Drawing.Size(637, 159);
            this.Controls.Add(this.ewPanelTitulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCambioCuenta";
            this.Text = "Cambio de cuenta";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo._Panel.ResumeLayout(false);
            this.ewPanelTitulo._Panel.PerformLayout();
            this.ewPanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.txtbox.UserControls.txtCuenta txtCuenta;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private brinoria.objetos.ewtextbox txtReferencia;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}

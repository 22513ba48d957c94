namespace gardenix.sociedad.Visual.Forms
{
    partial class frmXMLDatosContables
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXMLDatosContables));
            this.ewbuttonVerBalancesDeposito = new brinoria.objetos.ewbutton();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtFicheroXml = new brinoria.objetos.ewtextbox();
            this.btnSelecFichero = new brinoria.objetos.ewbutton();
            this.panelDescripcion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelIcono = new brinoria.objetos.ewpanel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.pbTitulo = new brinoria.objetos.ewpicturebox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelDescripcion._Panel.SuspendLayout();
            this.panelDescripcion.SuspendLayout();
            this.panelIcono.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTitulo)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(376, 278);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = null;
            this.btSalir1.Location = new System.Drawing.Point(33, 278);
            this.btSalir1.Size = new System.Drawing.Size(199, 44);
            this.btSalir1.Text = "Ver balances del depósito";
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(251, 278);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewbuttonVerBalancesDeposito
            // 
            this.ewbuttonVerBalancesDeposito._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonVerBalancesDeposito._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonVerBalancesDeposito._Tooltip = "";
            this.ewbuttonVerBalancesDeposito.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonVerBalancesDeposito.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbuttonVerBalancesDeposito.Location = new System.Drawing.Point(21, 278);
            this.ewbuttonVerBalancesDeposito.Name = "ewbuttonVerBalancesDeposito";
            this.ewbuttonVerBalancesDeposito.Size = new System.Drawing.Size(184, 44);
            this.ewbuttonVerBalancesDeposito.TabIndex = 32;
            this.ewbuttonVerBalancesDeposito.Text = "Ver Depósito de cuentas";
            this.ewbuttonVerBalancesDeposito.UseVisualStyleBackColor = true;
            this.ewbuttonVerBalancesDeposito.Click += new System.EventHandler(this.ewbuttonVerBalancesDeposito_Click);
            // 
            // ewlabel9
            // 
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(11, 34);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(450, 38);
            this.ewlabel9.TabIndex = 588;
            this.ewlabel9.Text = "El fichero XML de datos contables contendrá la información procedente del último Depósito de Cuentas generado.";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(18, 239);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(53, 17);
            this.ewlabel1.TabIndex = 590;
            this.ewlabel1.Text = "Fichero:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(11, 72);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(450, 64);
            this.ewlabel2.TabIndex = 588;
            this.ewlabel2.Text = "Si desea revisar y/o modificar datos para el Impuesto de Sociedades, pulse el botón Ver Depósito de Cuentas y realice las modificaciones que considere necesarias.";
            // 
            // txtFicheroXml
            // 
            this.txtFicheroXml._CanChangeStyle = false;
            this.txtFicheroXml._ErrorValidation = false;
            this.txtFicheroXml._NoMostrarTecladoTactil = false;
            this.txtFicheroXml._PasswordChar = '\0';
            this.txtFicheroXml._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFicheroXml._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtFicheroXml._SoloNumeros = false;
            this.txtFicheroXml._Tactil_Teclat_Numeric = false;
            this.txtFicheroXml._Tooltip = "";
            this.txtFicheroXml.Enabled = false;
            this.txtFicheroXml.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFicheroXml.Location = new System.Drawing.Point(77, 235);
            this.txtFicheroXml.Name = "txtFicheroXml";
            this.txtFicheroXml.ReadOnly = true;
            this.txtFicheroXml.Size = new System.Drawing.Size(374, 24);
            this.txtFicheroXml.TabIndex = 591;
            // 
            // btnSelecFichero
            // 
            this.btnSelecFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnSelecFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnSelecFichero._Tooltip = "";
            this.btnSelecFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnSelecFichero.Location = new System.Drawing.Point(457, 235);
            this.btnSelecFichero.Name = "btnSelecFichero";
            this.btnSelecFichero.Size = new System.Drawing.Size(36, 25);
            this.btnSelecFichero.TabIndex = 592;
            this.btnSelecFichero.Text = "...";
            this.btnSelecFichero.UseVisualStyleBackColor = true;
            this.btnSelecFichero.Click += new System.EventHandler(this.btnSelecFichero_Click);
            // 
            // panelDescripcion._Panel
            // 
            this.panelDescripcion._Panel.AllowDrop = true;
            this.panelDescripcion._Panel.Controls.Add(this.ewlabel2);
            this.panelDescripcion._Panel.Controls.Add(this.ewlabel9);
            this.panelDescripcion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDescripcion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDescripcion._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelDescripcion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelDescripcion._Panel.Name = "_Panel";
            this.panelDescripcion._Panel.Size = new System.Drawing.Size(486, 145);
            this.panelDescripcion._Panel.TabIndex = 1;
            // 
            // panelDescripcion
            // 
            this.panelDescripcion._Titulo = "Descripción";
            this.panelDescripcion.AllowDrop = true;
            this.panelDescripcion.BackColor = System.Drawing.SystemColors.Control;
            this.panelDescripcion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDescripcion.Location = new System.Drawing.Point(10, 76);
            this.panelDescripcion.Margin = new System.Windows.Forms.Padding(0);
            this.panelDescripcion.Name = "panelDescripcion";
            this.panelDescripcion.Size = new System.Drawing.Size(486, 145);
            this.panelDescripcion.TabIndex = 593;
            // 
            // panelIcono
            // 
            this.panelIcono.Controls.Add(this.lblTitulo);
            this.panelIcono.Controls.Add(this.pbTitulo);
            this.panelIcono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelIcono.Location = new System.Drawing.Point(10, 20);
            this.panelIcono.Name = "panelIcono";
            this.panelIcono.Size = new System.Drawing.Size(487, 41);
            this.panelIcono.TabIndex = 594;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.Location = new System.Drawing.Point(48, 7);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(225, 17);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Generación fichero datos contables";
            // 
            // pbTitulo
            // 
            this.pbTitulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.pbTitulo.Location = new System.Drawing.Point(3, 3);
            this.pbTitulo.Name = "pbTitulo";
            this.pbTitulo.Size = new System.Drawing.Size(35, 35);
            this.pbTitulo.TabIndex = 0;
            this.pbTitulo.TabStop = false;
            // 
            // frmXMLDatosContables
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 334);
            this.Controls.Add(this.panelIcono);
            this.Controls.Add(this.panelDescripcion);
            this.Controls.Add(this.btnSelecFichero);
            this.Controls.Add(this.txtFicheroXml);
            this.Controls.Add(this.ewbuttonVerBalancesDeposito);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmXMLDatosContables";
            this.Text = "Fichero XML Datos contables";
            this.Shown += new System.EventHandler(this.frmXMLDatosContables_Shown);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewbuttonVerBalancesDeposito, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtFicheroXml, 0);
            this.Controls.SetChildIndex(this.btnSelecFichero, 0);
            this.Controls.SetChildIndex(this.panelDescripcion, 0);
            this.Controls.SetChildIndex(this.panelIcono, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelDescripcion._Panel.ResumeLayout(false);
            this.panelDescripcion.ResumeLayout(false);
            this.panelIcono.ResumeLayout(false);
            this.panelIcono.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTitulo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewbutton ewbuttonVerBalancesDeposito;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox txtFicheroXml;
        private brinoria.objetos.ewbutton btnSelecFichero;
        private brinoria.objetos.UserControls.ewPanelTitulo panelDescripcion;
        private brinoria.objetos.ewpanel panelIcono;
        private brinoria.objetos.ewpicturebox pbTitulo;
        private brinoria.objetos.ewlabel lblTitulo;
    }
}

namespace brinoria.docsven.Forms
{
    partial class frmDatosFraElectronica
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosFraElectronica));
            this.bindingSourceGrid = new System.Windows.Forms.BindingSource(this.components);
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.dataGridViewDades = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelInfo = new brinoria.objetos.ewpanel();
            this.ewInfo = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewBtVerDatosFacturaElectronica = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGrid)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelInfo.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(809, 354);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(652, 354);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Click += new System.EventHandler(this.BtSalir1_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(688, 354);
            this.btDocAceptar1.TabIndex = 1;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.dataGridViewDades, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelInfo, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(932, 401);
            this.ewtablelayoutpanel1.TabIndex = 7;
            // 
            // dataGridViewDades
            // 
            this.dataGridViewDades._Anadir_Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDades._Anadir_Text = "Añadir";
            this.dataGridViewDades._Anadir_Tooltip = "";
            this.dataGridViewDades._Borrar_Location = new System.Drawing.Point(82, 221);
            this.dataGridViewDades._Borrar_Text = "Borrar";
            this.dataGridViewDades._Borrar_Tooltip = "";
            this.dataGridViewDades._CurrentCel = null;
            this.dataGridViewDades._Insertar_Text = "Insertar";
            this.dataGridViewDades._Insertar_Tooltip = "";
            this.dataGridViewDades._InsertarConIntro = true;
            this.dataGridViewDades._ManteTRel = null;
            this.dataGridViewDades._MostrarBrowMante = false;
            this.dataGridViewDades._PrintTitle = null;
            this.dataGridViewDades._ReadOnly = false;
            this.dataGridViewDades._RecuadroVisible = true;
            this.dataGridViewDades._Tactil = false;
            this.dataGridViewDades._Texto_Borrar_Registro = "";
            this.dataGridViewDades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dataGridViewDades.Location = new System.Drawing.Point(3, 47);
            this.dataGridViewDades.Name = "dataGridViewDades";
            this.dataGridViewDades.Size = new System.Drawing.Size(926, 301);
            this.dataGridViewDades.TabIndex = 6;
            // 
            // ewPanelInfo
            // 
            this.ewPanelInfo.Controls.Add(this.ewInfo);
            this.ewPanelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelInfo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelInfo.Name = "ewPanelInfo";
            this.ewPanelInfo.Size = new System.Drawing.Size(929, 44);
            this.ewPanelInfo.TabIndex = 1;
            this.ewPanelInfo.Visible = false;
            // 
            // ewInfo
            // 
            this.ewInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewInfo.Location = new System.Drawing.Point(7, 14);
            this.ewInfo.Name = "ewInfo";
            this.ewInfo.Size = new System.Drawing.Size(915, 19);
            this.ewInfo.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 354);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(926, 44);
            this.ewpanel1.TabIndex = 5;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewBtVerDatosFacturaElectronica);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(622, 44);
            this.ewFlowLayoutPanel1.TabIndex = 7;
            // 
            // ewBtVerDatosFacturaElectronica
            // 
            this.ewBtVerDatosFacturaElectronica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBtVerDatosFacturaElectronica._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewBtVerDatosFacturaElectronica._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewBtVerDatosFacturaElectronica._Tooltip = "";
            this.ewBtVerDatosFacturaElectronica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtVerDatosFacturaElectronica.Location = new System.Drawing.Point(0, 0);
            this.ewBtVerDatosFacturaElectronica.Margin = new System.Windows.Forms.Padding(0);
            this.ewBtVerDatosFacturaElectronica.Name = "ewVerDatosFacturaElectronica";
            this.ewBtVerDatosFacturaElectronica.Size = new System.Drawing.Size(200, 42);
            this.ewBtVerDatosFacturaElectronica.TabIndex = 6;
            this.ewBtVerDatosFacturaElectronica.Text = "Ver datos factura electronica";
            this.ewBtVerDatosFacturaElectronica.UseVisualStyleBackColor = true;
            this.ewBtVerDatosFacturaElectronica.BackColor = System.Drawing.Color.Green;
            // 
            // frmDatosFraElectronica
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(932, 401);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "frmDatosFraElectronica";
            this.Text = "Creación de factura electrónica";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDatosFraElectronica_FormClosing);
            this.Load += new System.EventHandler(this.frmDatosFraElectronica_Load);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGrid)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelInfo.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceGrid;
        private brinoria.objetos.UserControls.Mantegrid dataGridViewDades;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelInfo;
        private brinoria.objetos.ewlabel ewInfo;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewbutton ewBtVerDatosFacturaElectronica;
    }
}

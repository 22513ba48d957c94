namespace brinoria.formul.Forms
{
    partial class frmOperario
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtxtcapa = new brinoria.objetos.ewtextbox();
            this.ewtextbox1 = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(625, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(617, 91);
            // 
            // tabPageAdicional
            // 
            this.tabPageAdicional.BackColor = System.Drawing.SystemColors.Control;
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(625, 285);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tpGeneral.Controls.Add(this.ewtablelayoutpanel2);
            this.tpGeneral.Size = new System.Drawing.Size(617, 256);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(625, 457);
            this._oToolStripContainer.Size = new System.Drawing.Size(625, 482);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(611, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(611, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(529, 1);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewgrid1);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(13, 48);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(13);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 21);
            this.ewpanel2.Size = new System.Drawing.Size(585, 189);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Location = new System.Drawing.Point(0, 0);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(585, 168);
            this.ewgrid1.TabIndex = 6;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtxtcapa);
            this.ewpanel1.Controls.Add(this.ewtextbox1);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(605, 29);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtxtcapa
            // 
            this.ewtxtcapa._CanChangeStyle = false;
            this.ewtxtcapa._NoMostrarTecladoTactil = false;
            this.ewtxtcapa._PasswordChar = '●';
            this.ewtxtcapa._SoloNumeros = false;
            this.ewtxtcapa._Tactil_Teclat_Numeric = false;
            this.ewtxtcapa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtcapa.Location = new System.Drawing.Point(94, 2);
            this.ewtxtcapa.MaxLength = 6;
            this.ewtxtcapa.Name = "ewtxtcapa";
            this.ewtxtcapa.PasswordChar = '●';
            this.ewtxtcapa.Size = new System.Drawing.Size(100, 24);
            this.ewtxtcapa.TabIndex = 2;
            // 
            // ewtextbox1
            // 
            this.ewtextbox1._CanChangeStyle = false;
            this.ewtextbox1._NoMostrarTecladoTactil = false;
            this.ewtextbox1._PasswordChar = '●';
            this.ewtextbox1._SoloNumeros = false;
            this.ewtextbox1._Tactil_Teclat_Numeric = false;
            this.ewtextbox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox1.Location = new System.Drawing.Point(94, 3);
            this.ewtextbox1.MaxLength = 6;
            this.ewtextbox1.Name = "ewtextbox1";
            this.ewtextbox1.PasswordChar = '●';
            this.ewtextbox1.Size = new System.Drawing.Size(100, 24);
            this.ewtextbox1.TabIndex = 1;
            this.ewtextbox1.TextChanged += new System.EventHandler(this.ewtextbox1_TextChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(33, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(42, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Clave:";
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(611, 250);
            this.ewtablelayoutpanel2.TabIndex = 0;
            // 
            // frmOperario
            // 
            this._Pantalla = "OPERARIO";
            this._TituloCabecera = "Operarios";
            this._TituloMenu = "Operario";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 515);
            this.Name = "frmOperario";
            this.Text = "Mantenimiento de operarios";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox ewtextbox1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtextbox ewtxtcapa;
        private brinoria.objetos.ewgrid ewgrid1;
    }
}
